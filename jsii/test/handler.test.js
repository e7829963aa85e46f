const assert = require('node:assert');
const { execFileSync, spawn } = require('node:child_process');
const fs = require('node:fs');
const os = require('node:os');
const path = require('node:path');
const { after, before, test } = require('node:test');
const { handler } = require('../handler');

const stubs = path.join(__dirname, '..', '..', 'stubs');
const work = fs.mkdtempSync(path.join(os.tmpdir(), 'archiver-'));
const repositories = path.join(work, 'root', 'contoso', 'web');
const servers = [];

function start(stub, ...args) {
  const server = spawn('node', [path.join(stubs, stub), ...args]);
  servers.push(server);
  return new Promise((resolve) => server.stdout.once('data', (line) => resolve(String(line).trim())));
}

function configuration(secretArn) {
  return { organizationName: 'contoso', projectName: 'web', repositoryNames: ['site', 'api'], secretArn };
}

before(async () => {
  for (const name of ['site', 'api']) {
    const repository = path.join(repositories, name);
    fs.mkdirSync(repository, { recursive: true });
    fs.writeFileSync(path.join(repository, 'README.md'), `# ${name}\n`);
    execFileSync('git', ['init', '-q'], { cwd: repository });
    execFileSync('git', ['add', '.'], { cwd: repository });
    execFileSync('git', ['-c', 'user.name=test', '-c', 'user.email=test@localhost', 'commit', '-qm', name], { cwd: repository });
  }
  fs.writeFileSync(path.join(work, 'secrets.json'), JSON.stringify({ right: 'token', wrong: 'other' }));
  Object.assign(process.env, {
    AWS_ENDPOINT_URL: await start('aws.js', path.join(work, 'secrets.json'), path.join(work, 's3')),
    AZURE_DEVOPS_URL: await start('azure-devops.js', path.join(work, 'root'), 'token'),
    AWS_REGION: 'eu-west-1',
    AWS_ACCESS_KEY_ID: 'local',
    AWS_SECRET_ACCESS_KEY: 'local',
    BUCKET_NAME: 'archive',
  });
});

after(() => {
  servers.forEach((server) => server.kill());
  fs.rmSync(work, { recursive: true, force: true });
});

test('stores each repository as its git archive', async () => {
  await handler(configuration('right'));
  for (const name of ['site', 'api']) {
    const stored = fs.readFileSync(path.join(work, 's3', 'archive', 'contoso', 'web', `${name}.zip`));
    assert.deepStrictEqual(stored, execFileSync('git', ['archive', '--format=zip', 'HEAD'], { cwd: path.join(repositories, name) }));
  }
});

test('fails naming the repository when the token is refused', async () => {
  await assert.rejects(handler(configuration('wrong')), /site.*401/);
});
